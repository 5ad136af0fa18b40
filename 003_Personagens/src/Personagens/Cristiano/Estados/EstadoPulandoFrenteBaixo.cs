/*
 * Cristiano's short forward jump. Entry keeps controls enabled, marks the character airborne,
 * applies a horizontal and a vertical impulse with gravity, and adds a jump effect and a sound.
 * Each frame advances physics, and when the character reaches floor height it switches to
 * "Pousando" with a landing effect and a sound.
 */
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPulandoFrenteBaixo : EstadoPersonagem
    {
        private float Gravidade { get { return Constantes.Cristiano.Float("PulandoFrenteBaixo.Gravidade"); } }
        private float ImpulsoVertical { get { return Constantes.Cristiano.Float("PulandoFrenteBaixo.ImpulsoVertical"); } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("PulandoFrenteBaixo.ImpulsoHorizontal"); } }
        private float MultiplicadorDash { get { return Constantes.Cristiano.Float("PulandoFrenteBaixo.MultiplicadorDash"); } }


        public EstadoPulandoFrenteBaixo(Personagem personagem) : base("PulandoFrenteBaixo", "PulaFraco", personagem) { }


        /// <summary>
        /// Controls stay enabled during the jump, and only air options are listed, including the
        /// air special.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial1NoAr",
                "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr",
                "IniciarVoo",
                "TrafNoAr",
                "PuloParedeDaDireita", "PuloParedeDaEsquerda",
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            float impulsoHorizontal = ImpulsoHorizontal;
            // The horizontal impulse is multiplied only when the current X speed already points
            // the way the character faces (positive while facing right, negative while facing
            // left). For example, an impulse of 4 with a multiplier of 1.5 becomes 6. Zero speed
            // or backward motion keeps the base value.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X > 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X < 0))
                impulsoHorizontal *= MultiplicadorDash;
            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

            // Spark para o pulo
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

            // Som
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Pousou?
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // The state is switched before the landing spark and sound are created; both still
                // use this same personagem.
                personagem.ControladorEstados.TrocarEstado("Pousando");

                // Spark para o pouso
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

                // Som
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
