/*
 * Marked Especial in its constructor, this state plays Especial02TocaChao with control removed. It
 * restores control on FrameControlavel and goes to "Gingando" when the animation ends. Update
 * never calls AtualizarFisica, so physics is not advanced here.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoEspecial2EmPePousando : EstadoPersonagem
    {
        public EstadoEspecial2EmPePousando(Personagem personagem)
            : base("Especial2EmPePousando", "Especial02TocaChao", personagem)
        {
            Especial = true;
        }

        //-----

        private float FrameControlavel
        {
            get
            {
                return Constantes.Lucy.Float("Especial2EmPePousando.FrameControlavel");
            }
        }
        
        //-----        

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // FrameControlavel is a float compared with the integer frame, so only a whole-number
            // constant ever matches.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");            
        }
    }
}
