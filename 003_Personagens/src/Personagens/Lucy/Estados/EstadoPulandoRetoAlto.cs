/*
 * Runs a high straight jump. Entry gives control, marks the character airborne, and applies only a
 * vertical impulse with gravity, plus a jump spark and the "Pulo Forte" sound. Each frame then
 * advances physics until the character reaches the ground, where the state switches to "Pousando"
 * with a landing spark and sound. The animation's end is never checked, so landing is the only way
 * out shown here.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPulandoRetoAlto : EstadoPersonagem
    {
        public EstadoPulandoRetoAlto(Personagem personagem)
            : base("PulandoRetoAlto", "Pular01Alto", personagem)
        {
            
        }

        //-----

        private float Gravidade
        {
            get
            {
                return Constantes.Lucy.Float("PulandoRetoAlto.Gravidade");
            }
        }

        private float ImpultoVertical
        {
            get
            {
                return Constantes.Lucy.Float("PulandoRetoAlto.ImpultoVertical");
            }
        }
        
        //-----

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {            
            return new List<Som.FalaEstado> { new Som.FalaEstado("014", 2) };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            // The horizontal impulse is passed as 0, so the jump adds no sideways push of its own.
            personagem.AplicarFisica(0, ImpultoVertical, 0, 0, 0f, Gravidade, true);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The state stays while Y is below AlturaChao. Example: with AlturaChao 400, Y 350
            // returns, and Y 400 switches to Pousando and plays the landing effects once.
            if(personagem.Posicao.Y < cenario.AlturaChao)            
                return;

            personagem.ControladorEstados.TrocarEstado("Pousando");

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
