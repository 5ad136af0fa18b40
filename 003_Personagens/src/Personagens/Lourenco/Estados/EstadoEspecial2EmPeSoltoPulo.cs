/*
 * Runs the jump Lourenco takes out of his second special. On entry it removes control, leaves the
 * ground, applies the configured impulses and gravity, and plays a sound. Each frame it steps
 * physics, restores control on one frame, and on reaching the floor switches to "Pousando" with a
 * landing spark and sound.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    using System.Collections.Generic;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoEspecial2EmPeSoltoPulo : EstadoPersonagem
    {
        public EstadoEspecial2EmPeSoltoPulo(Personagem personagem) : base("Especial2EmPeSoltoPulo", "Especial02Fin06", personagem)
        {
            // This flags the state as a special move.
            this.Especial = true;
        }

        private float Gravidade
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeSoltoPulo.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeSoltoPulo.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeSoltoPulo.ImpulsoVertical"); }
        }

        /// <summary>
        /// This value is a float that is compared with the integer frame number, so it matches only
        /// when the constant holds a whole number.
        /// </summary>
        private float FrameControlavel 
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeSoltoPulo.FrameControlavel"); }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = false;

            // The horizontal and vertical impulses go first and the gravity goes last, with the
            // three middle values zero.
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0f, 0f, 0f, this.Gravidade);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the floor test, so on the first Update the impulse has already
            // moved the character.
            this.personagem.AtualizarFisica();

            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            // Unlike the standing special, there is no EstaNoChao guard here. ImpulsoVertical must
            // lift the character off the floor on the first Update, or this check switches to
            // Pousando immediately.
            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.ControladorEstados.TrocarEstado("Pousando");

                this.telaLuta.InserirSpark(new Pouso(this.personagem), New.PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
